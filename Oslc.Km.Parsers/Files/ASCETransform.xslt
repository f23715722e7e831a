<?xml version="1.0" encoding="utf-8"?>
<!-- An ASCET model export (.axml) into the SRL form: the model as an artifact of type "ASCET Model", each component
     (Component, by its name) and each of its elements (Element) and methods (MethodSignature) as an owned artifact:
     a component of type "Component", an element of the model type its ElementAttributes give (else "Element"), with
     those attributes as metaproperties, a method of type "Method"; each stated as "component has element element"
     or "component has method method". -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="yes"/>

  <xsl:template name="elementType">
    <xsl:choose>
      <xsl:when test="ElementAttributes/@modelType"><xsl:value-of select="ElementAttributes/@modelType"/></xsl:when>
      <xsl:otherwise>Element</xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <xsl:template match="/">
    <srl>
      <artifact type="ASCET Model">
        <xsl:attribute name="name">
          <xsl:choose>
            <xsl:when test="(//Component)[1]/@name"><xsl:value-of select="(//Component)[1]/@name"/></xsl:when>
            <xsl:otherwise><xsl:value-of select="local-name(/*)"/></xsl:otherwise>
          </xsl:choose>
        </xsl:attribute>
        <xsl:for-each select="//Component">
          <term name="{@name}" cluster="Component"/>
          <xsl:for-each select=".//Element[@name]">
            <term name="{@name}"><xsl:attribute name="cluster"><xsl:call-template name="elementType"/></xsl:attribute></term>
            <relationship source="{ancestor::Component[1]/@name}" kind="has element" target="{@name}"/>
          </xsl:for-each>
          <xsl:for-each select=".//MethodSignature[@name]">
            <term name="{@name}" cluster="Method"/>
            <relationship source="{ancestor::Component[1]/@name}" kind="has method" target="{@name}"/>
          </xsl:for-each>
        </xsl:for-each>
        <xsl:for-each select="//Component">
          <artifact name="{@name}" type="Component">
            <term name="{@name}" cluster="Component"/>
          </artifact>
          <xsl:for-each select=".//Element[@name]">
            <xsl:variable name="type"><xsl:call-template name="elementType"/></xsl:variable>
            <artifact name="{@name}" type="{$type}">
              <term name="{@name}" cluster="{$type}"/>
              <xsl:for-each select="ElementAttributes/@*">
                <metaProperty name="{local-name()}" value="{.}"/>
              </xsl:for-each>
            </artifact>
          </xsl:for-each>
          <xsl:for-each select=".//MethodSignature[@name]">
            <artifact name="{@name}" type="Method">
              <term name="{@name}" cluster="Method"/>
            </artifact>
          </xsl:for-each>
        </xsl:for-each>
      </artifact>
    </srl>
  </xsl:template>
</xsl:stylesheet>
