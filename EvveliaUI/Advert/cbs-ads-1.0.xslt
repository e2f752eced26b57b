<?xml version="1.0" encoding="utf-8"?>
<!-- Turns the advert feed (RSS 2.0) into the page of the advert pane: each item as a link that
     opens in the external browser, with its description. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" />
  <xsl:template match="/rss">
    <html>
      <head><title><xsl:value-of select="channel/title" /></title></head>
      <body>
        <xsl:for-each select="channel/item">
          <p>
            <a href="{link}" target="_blank"><b><xsl:value-of select="title" /></b></a>
            <xsl:text> </xsl:text>
            <span><xsl:value-of select="description" /></span>
          </p>
        </xsl:for-each>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
