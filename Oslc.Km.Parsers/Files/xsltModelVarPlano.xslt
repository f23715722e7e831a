<?xml version="1.0" encoding="utf-8"?>
<!-- A pure::variants feature model (.xfm) into the SRL form: the model as an artifact of type "Feature Model", each
     element as an owned artifact of its class (ps:feature: "feature") with its properties, and each parent stated as
     "parent has feature child"; with withVariants, the child's variation type (ps:mandatory, ps:optional,
     ps:alternative, ps:or) is the relationship's kind. A parent is named by the child's ps:parent relation or by the
     parent's ps:children relation; a target is an element id, optionally after "#" or "./". -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:cm="http://www.pure-systems.com/consul/model">
  <xsl:output method="xml" indent="yes"/>
  <xsl:param name="withVariants" select="'true'"/>
  <xsl:key name="element" match="cm:element" use="@cm:id"/>

  <xsl:template name="id">
    <xsl:param name="target"/>
    <xsl:variable name="afterHash">
      <xsl:choose>
        <xsl:when test="contains($target, '#')"><xsl:value-of select="substring-after($target, '#')"/></xsl:when>
        <xsl:otherwise><xsl:value-of select="$target"/></xsl:otherwise>
      </xsl:choose>
    </xsl:variable>
    <xsl:choose>
      <xsl:when test="starts-with($afterHash, './')"><xsl:value-of select="substring($afterHash, 3)"/></xsl:when>
      <xsl:otherwise><xsl:value-of select="normalize-space($afterHash)"/></xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <xsl:template name="relationship">
    <xsl:param name="parent"/>
    <xsl:param name="child"/>
    <relationship source="{$parent/@cm:name}" target="{$child/@cm:name}">
      <xsl:attribute name="kind">
        <xsl:choose>
          <xsl:when test="$withVariants = 'true' and contains($child/@cm:type, 'ps:')"><xsl:value-of select="substring-after($child/@cm:type, 'ps:')"/></xsl:when>
          <xsl:otherwise>has feature</xsl:otherwise>
        </xsl:choose>
      </xsl:attribute>
    </relationship>
  </xsl:template>

  <xsl:template match="/cm:consulmodel">
    <srl>
      <artifact name="{@cm:name}" type="Feature Model">
        <xsl:for-each select=".//cm:element">
          <xsl:variable name="type"><xsl:choose><xsl:when test="contains(@cm:class, 'ps:')"><xsl:value-of select="substring-after(@cm:class, 'ps:')"/></xsl:when><xsl:otherwise>feature</xsl:otherwise></xsl:choose></xsl:variable>
          <term name="{@cm:name}" cluster="{$type}"/>
        </xsl:for-each>
        <xsl:for-each select=".//cm:element">
          <xsl:variable name="child" select="."/>
          <xsl:for-each select="cm:relations/cm:relation[@cm:type = 'ps:parent']/cm:target">
            <xsl:variable name="parentId"><xsl:call-template name="id"><xsl:with-param name="target" select="."/></xsl:call-template></xsl:variable>
            <xsl:call-template name="relationship">
              <xsl:with-param name="parent" select="key('element', $parentId)"/>
              <xsl:with-param name="child" select="$child"/>
            </xsl:call-template>
          </xsl:for-each>
          <xsl:for-each select="cm:relations/cm:relation[@cm:type = 'ps:children']/cm:target">
            <xsl:variable name="childId"><xsl:call-template name="id"><xsl:with-param name="target" select="."/></xsl:call-template></xsl:variable>
            <xsl:call-template name="relationship">
              <xsl:with-param name="parent" select="$child"/>
              <xsl:with-param name="child" select="key('element', $childId)"/>
            </xsl:call-template>
          </xsl:for-each>
        </xsl:for-each>
        <xsl:for-each select=".//cm:element">
          <xsl:variable name="type"><xsl:choose><xsl:when test="contains(@cm:class, 'ps:')"><xsl:value-of select="substring-after(@cm:class, 'ps:')"/></xsl:when><xsl:otherwise>feature</xsl:otherwise></xsl:choose></xsl:variable>
          <artifact name="{@cm:name}" type="{$type}">
            <term name="{@cm:name}" cluster="{$type}"/>
            <xsl:if test="$withVariants = 'true' and @cm:type">
              <metaProperty name="variationType" value="{substring-after(@cm:type, 'ps:')}"/>
            </xsl:if>
            <xsl:for-each select="cm:properties/cm:property">
              <metaProperty name="{@cm:name}" value="{normalize-space(.)}"/>
            </xsl:for-each>
          </artifact>
        </xsl:for-each>
      </artifact>
    </srl>
  </xsl:template>
</xsl:stylesheet>
