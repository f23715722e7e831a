<?xml version="1.0" encoding="utf-8"?>
<!-- The monthly report of one company's users, from its value XML to XSL-FO. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:fo="http://www.w3.org/1999/XSL/Format">
  <xsl:output method="xml" indent="yes" encoding="utf-8"/>
  <xsl:template match="/MONTHLYREPORT">
    <fo:root>
      <fo:layout-master-set>
        <fo:simple-page-master master-name="A4" page-width="210mm" page-height="297mm" margin="20mm">
          <fo:region-body/>
        </fo:simple-page-master>
      </fo:layout-master-set>
      <fo:page-sequence master-reference="A4">
        <fo:flow flow-name="xsl-region-body">
          <fo:block><fo:external-graphic src="url('LogoImage.png')"/></fo:block>
          <fo:block font-size="16pt" font-weight="bold" space-after="6pt">Monthly usage report of <xsl:value-of select="COMPANY"/></fo:block>
          <fo:block space-after="6pt">Month: <xsl:value-of select="MONTH"/>&#160;<xsl:value-of select="YEAR"/></fo:block>
          <fo:table>
            <fo:table-header>
              <fo:table-row>
                <fo:table-cell><fo:block>User</fo:block></fo:table-cell>
                <fo:table-cell><fo:block>Logins</fo:block></fo:table-cell>
                <fo:table-cell><fo:block>Reports</fo:block></fo:table-cell>
              </fo:table-row>
            </fo:table-header>
            <fo:table-body>
              <xsl:for-each select="ROWS/DocumentElement/*">
                <fo:table-row>
                  <fo:table-cell><fo:block><xsl:value-of select="USERUserName"/></fo:block></fo:table-cell>
                  <fo:table-cell><fo:block><xsl:value-of select="LOGINCount"/></fo:block></fo:table-cell>
                  <fo:table-cell><fo:block><xsl:value-of select="CountOfActionForLogin"/></fo:block></fo:table-cell>
                </fo:table-row>
              </xsl:for-each>
            </fo:table-body>
          </fo:table>
          <fo:block space-before="6pt">Logins: <xsl:value-of select="LOGINS"/></fo:block>
          <fo:block>Users: <xsl:value-of select="USERS"/></fo:block>
        </fo:flow>
      </fo:page-sequence>
    </fo:root>
  </xsl:template>
</xsl:stylesheet>
